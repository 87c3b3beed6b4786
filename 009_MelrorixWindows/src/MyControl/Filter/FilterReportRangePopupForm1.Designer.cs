namespace Melrorix.Windows.MyControl.Filter
{
    partial class FilterReportRangePopupForm1
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.lbDescription = new System.Windows.Forms.Label();
            this.tlpBottom = new System.Windows.Forms.TableLayoutPanel();
            this.lbSplitter = new System.Windows.Forms.Label();
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btConfirm = new Melrorix.MyControl.MyButton();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.flpItems = new System.Windows.Forms.FlowLayoutPanel();
            this.tbLowPrice = new Melrorix.MyControl.MyBaseTextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.tbHighPrice = new Melrorix.MyControl.MyBaseTextBox();
            this.filterTemplateClickControl1 = new Melrorix.Windows.MyControl.Filter.FilterTemplateClickControl();
            this.tlpMain.SuspendLayout();
            this.tlpBottom.SuspendLayout();
            this.flpButtons.SuspendLayout();
            this.flpItems.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tlpMain.Controls.Add(this.lbDescription, 1, 0);
            this.tlpMain.Controls.Add(this.tlpBottom, 1, 2);
            this.tlpMain.Controls.Add(this.flpItems, 1, 1);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(3, 3);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpMain.Size = new System.Drawing.Size(184, 136);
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
            this.lbDescription.Text = "label1";
            // 
            // tlpBottom
            // 
            this.tlpBottom.AutoSize = true;
            this.tlpBottom.ColumnCount = 1;
            this.tlpBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpBottom.Controls.Add(this.lbSplitter, 0, 0);
            this.tlpBottom.Controls.Add(this.filterTemplateClickControl1, 0, 1);
            this.tlpBottom.Controls.Add(this.flpButtons, 0, 2);
            this.tlpBottom.Location = new System.Drawing.Point(10, 71);
            this.tlpBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 3;
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBottom.Size = new System.Drawing.Size(164, 61);
            this.tlpBottom.TabIndex = 1;
            // 
            // lbSplitter
            // 
            this.lbSplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(219)))), ((int)(((byte)(225)))));
            this.lbSplitter.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbSplitter.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbSplitter.Location = new System.Drawing.Point(3, 0);
            this.lbSplitter.Name = "lbSplitter";
            this.lbSplitter.Size = new System.Drawing.Size(158, 1);
            this.lbSplitter.TabIndex = 27;
            // 
            // flpButtons
            // 
            this.flpButtons.Controls.Add(this.btConfirm);
            this.flpButtons.Controls.Add(this.btCancel);
            this.flpButtons.Location = new System.Drawing.Point(0, 31);
            this.flpButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Size = new System.Drawing.Size(164, 30);
            this.flpButtons.TabIndex = 28;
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
            this.btConfirm.Text = "确认";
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
            // flpItems
            // 
            this.flpItems.Controls.Add(this.tbLowPrice);
            this.flpItems.Controls.Add(this.textBox1);
            this.flpItems.Controls.Add(this.tbHighPrice);
            this.flpItems.Location = new System.Drawing.Point(10, 40);
            this.flpItems.Margin = new System.Windows.Forms.Padding(0);
            this.flpItems.Name = "flpItems";
            this.flpItems.Size = new System.Drawing.Size(164, 31);
            this.flpItems.TabIndex = 2;
            // 
            // tbLowPrice
            // 
            this.tbLowPrice.Location = new System.Drawing.Point(3, 3);
            this.tbLowPrice.Name = "tbLowPrice";
            this.tbLowPrice.Size = new System.Drawing.Size(50, 21);
            this.tbLowPrice.TabIndex = 3;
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
            this.textBox1.TabIndex = 4;
            this.textBox1.Text = "-至-";
            // 
            // tbHighPrice
            // 
            this.tbHighPrice.Location = new System.Drawing.Point(88, 3);
            this.tbHighPrice.Name = "tbHighPrice";
            this.tbHighPrice.Size = new System.Drawing.Size(50, 21);
            this.tbHighPrice.TabIndex = 5;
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
            this.filterTemplateClickControl1.SearchType = RENNOTIA.Model.EMAdvanceSearchType.推广计划;
            this.filterTemplateClickControl1.Size = new System.Drawing.Size(164, 20);
            this.filterTemplateClickControl1.TabIndex = 31;
            this.filterTemplateClickControl1.FilterTemplateApplyEvent += new System.EventHandler(this.filterTemplateClickControl1_FilterTemplateApplyEvent);
            // 
            // FilterReportRangePopupForm1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Name = "FilterReportRangePopupForm1";
            this.Size = new System.Drawing.Size(190, 142);
            this.Load += new System.EventHandler(this.FilterReportRangePopupForm1_Load);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.tlpBottom.ResumeLayout(false);
            this.flpButtons.ResumeLayout(false);
            this.flpItems.ResumeLayout(false);
            this.flpItems.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Label lbDescription;
        private System.Windows.Forms.TableLayoutPanel tlpBottom;
        private System.Windows.Forms.Label lbSplitter;
        private System.Windows.Forms.FlowLayoutPanel flpButtons;
        private Melrorix.MyControl.MyButton btConfirm;
        private Melrorix.MyControl.MyButton btCancel;
        private System.Windows.Forms.FlowLayoutPanel flpItems;
        private Melrorix.MyControl.MyBaseTextBox tbLowPrice;
        private System.Windows.Forms.TextBox textBox1;
        private Melrorix.MyControl.MyBaseTextBox tbHighPrice;
        private Windows.MyControl.Filter.FilterTemplateClickControl filterTemplateClickControl1;
    }
}
