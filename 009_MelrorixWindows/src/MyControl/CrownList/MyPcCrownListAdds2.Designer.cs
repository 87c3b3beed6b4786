namespace Melrorix.Windows.MyControl.CrownList
{
    partial class MyPcCrownListAdds2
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyPcCrownListAdds2));
            this.plStep = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label_first = new System.Windows.Forms.Label();
            this.lbTip = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.plShow = new System.Windows.Forms.Panel();
            this.panel_warning = new System.Windows.Forms.Panel();
            this.label55 = new System.Windows.Forms.Label();
            this.label_Warning = new System.Windows.Forms.Label();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.label51 = new System.Windows.Forms.Label();
            this.plRowCol = new System.Windows.Forms.Panel();
            this.tbRowColEdit = new MyTableRowsColsEdit();
            this.label52 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.cbCol = new Melrorix.MyControl.MyComboBox();
            this.cbRow = new Melrorix.MyControl.MyComboBox();
            this.label54 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.btOK = new Melrorix.MyControl.MyButton();
            this.btClear = new Melrorix.MyControl.MyButton();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.btPriv = new Melrorix.MyControl.MyButton();
            this.plStep.SuspendLayout();
            this.panel1.SuspendLayout();
            this.plShow.SuspendLayout();
            this.panel_warning.SuspendLayout();
            this.plRowCol.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(934, 34);
            this.dialogHeader1.Title = "添加皇冠列表";
            // 
            // plStep
            // 
            this.plStep.Controls.Add(this.label1);
            this.plStep.Controls.Add(this.label_first);
            this.plStep.Location = new System.Drawing.Point(4, 34);
            this.plStep.Margin = new System.Windows.Forms.Padding(0);
            this.plStep.Name = "plStep";
            this.plStep.Size = new System.Drawing.Size(930, 34);
            this.plStep.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Image = global::Melrorix.Windows.Properties.Resources.first_page;
            this.label1.Location = new System.Drawing.Point(140, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 29);
            this.label1.TabIndex = 9;
            this.label1.Text = "2.填写皇冠列表";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label_first
            // 
            this.label_first.BackColor = System.Drawing.Color.Transparent;
            this.label_first.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label_first.ForeColor = System.Drawing.Color.White;
            this.label_first.Image = global::Melrorix.Windows.Properties.Resources.first_page2;
            this.label_first.Location = new System.Drawing.Point(3, 2);
            this.label_first.Name = "label_first";
            this.label_first.Size = new System.Drawing.Size(131, 29);
            this.label_first.TabIndex = 8;
            this.label_first.Text = "1.选择目标推广组";
            this.label_first.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbTip
            // 
            this.lbTip.AutoSize = true;
            this.lbTip.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lbTip.ForeColor = System.Drawing.Color.Red;
            this.lbTip.Location = new System.Drawing.Point(2, 78);
            this.lbTip.Name = "lbTip";
            this.lbTip.Size = new System.Drawing.Size(637, 13);
            this.lbTip.TabIndex = 38;
            this.lbTip.Text = "填写要求：（1）每一行的文字总字节数在40-60个之间；（2）表格的总列数是3，文字可带URL的最少列数是2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.plShow);
            this.panel1.Controls.Add(this.plRowCol);
            this.panel1.Location = new System.Drawing.Point(4, 140);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(923, 553);
            this.panel1.TabIndex = 39;
            // 
            // plShow
            // 
            this.plShow.Controls.Add(this.panel_warning);
            this.plShow.Controls.Add(this.webBrowser1);
            this.plShow.Controls.Add(this.label51);
            this.plShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plShow.Location = new System.Drawing.Point(0, 325);
            this.plShow.Margin = new System.Windows.Forms.Padding(0);
            this.plShow.Name = "plShow";
            this.plShow.Size = new System.Drawing.Size(923, 228);
            this.plShow.TabIndex = 2;
            // 
            // panel_warning
            // 
            this.panel_warning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.panel_warning.Controls.Add(this.label55);
            this.panel_warning.Controls.Add(this.label_Warning);
            this.panel_warning.Location = new System.Drawing.Point(522, 0);
            this.panel_warning.Name = "panel_warning";
            this.panel_warning.Size = new System.Drawing.Size(401, 222);
            this.panel_warning.TabIndex = 36;
            this.panel_warning.Visible = false;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label55.Location = new System.Drawing.Point(11, 25);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(55, 15);
            this.label55.TabIndex = 33;
            this.label55.Text = "错误：";
            // 
            // label_Warning
            // 
            this.label_Warning.ForeColor = System.Drawing.Color.Black;
            this.label_Warning.Location = new System.Drawing.Point(11, 49);
            this.label_Warning.Name = "label_Warning";
            this.label_Warning.Size = new System.Drawing.Size(29, 12);
            this.label_Warning.TabIndex = 25;
            this.label_Warning.Text = "1234";
            this.label_Warning.TextChanged += new System.EventHandler(this.label_Warning_TextChanged);
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(8, 23);
            this.webBrowser1.Margin = new System.Windows.Forms.Padding(0);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(514, 202);
            this.webBrowser1.TabIndex = 1;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label51.Location = new System.Drawing.Point(6, 7);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(99, 13);
            this.label51.TabIndex = 0;
            this.label51.Text = "列表样式预览:";
            // 
            // plRowCol
            // 
            this.plRowCol.AutoScroll = true;
            this.plRowCol.Controls.Add(this.tbRowColEdit);
            this.plRowCol.Dock = System.Windows.Forms.DockStyle.Top;
            this.plRowCol.Location = new System.Drawing.Point(0, 0);
            this.plRowCol.Name = "plRowCol";
            this.plRowCol.Size = new System.Drawing.Size(923, 325);
            this.plRowCol.TabIndex = 3;
            // 
            // tbRowColEdit
            // 
            this.tbRowColEdit.Location = new System.Drawing.Point(4, 4);
            this.tbRowColEdit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbRowColEdit.Name = "tbRowColEdit";
            this.tbRowColEdit.Size = new System.Drawing.Size(1404, 579);
            this.tbRowColEdit.TabIndex = 0;
            this.tbRowColEdit.TextChanged += new System.EventHandler(this.tb_TextChanged);
            // 
            // label52
            // 
            this.label52.AutoSize = true;
            this.label52.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.label52.Location = new System.Drawing.Point(5, 94);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(141, 13);
            this.label52.TabIndex = 40;
            this.label52.Text = "请选择表格的行列数:";
            // 
            // label53
            // 
            this.label53.AutoSize = true;
            this.label53.Location = new System.Drawing.Point(5, 113);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(46, 13);
            this.label53.TabIndex = 41;
            this.label53.Text = "列数：";
            // 
            // cbCol
            // 
            this.cbCol.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbCol.DropDownHeight = 20;
            this.cbCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCol.ForeColor = System.Drawing.Color.Black;
            this.cbCol.FormattingEnabled = true;
            this.cbCol.IntegralHeight = false;
            this.cbCol.ItemHeight = 16;
            this.cbCol.Location = new System.Drawing.Point(44, 109);
            this.cbCol.Name = "cbCol";
            this.cbCol.Separators = ((System.Collections.Generic.List<string>)(resources.GetObject("cbCol.Separators")));
            this.cbCol.Size = new System.Drawing.Size(40, 22);
            this.cbCol.TabIndex = 43;
            this.cbCol.SelectedIndexChanged += new System.EventHandler(this.cbCol_SelectedIndexChanged);
            // 
            // cbRow
            // 
            this.cbRow.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cbRow.DropDownHeight = 20;
            this.cbRow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRow.ForeColor = System.Drawing.Color.Black;
            this.cbRow.FormattingEnabled = true;
            this.cbRow.IntegralHeight = false;
            this.cbRow.ItemHeight = 16;
            this.cbRow.Location = new System.Drawing.Point(133, 110);
            this.cbRow.Name = "cbRow";
            this.cbRow.Separators = ((System.Collections.Generic.List<string>)(resources.GetObject("cbRow.Separators")));
            this.cbRow.Size = new System.Drawing.Size(40, 22);
            this.cbRow.TabIndex = 45;
            this.cbRow.SelectedIndexChanged += new System.EventHandler(this.cbRow_SelectedIndexChanged);
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(94, 114);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(46, 13);
            this.label54.TabIndex = 44;
            this.label54.Text = "行数：";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.btOK);
            this.panel2.Controls.Add(this.btClear);
            this.panel2.Controls.Add(this.btCancel);
            this.panel2.Controls.Add(this.btPriv);
            this.panel2.Location = new System.Drawing.Point(4, 693);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(923, 65);
            this.panel2.TabIndex = 46;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label9.Location = new System.Drawing.Point(5, 3);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(215, 13);
            this.label9.TabIndex = 4;
            this.label9.Text = "预览效果可能与最终展现效果有不同";
            // 
            // btOK
            // 
            this.btOK.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btOK.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btOK.Location = new System.Drawing.Point(263, 25);
            this.btOK.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btOK.TabIndex = 3;
            this.btOK.Text = "确定";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btClear
            // 
            this.btClear.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btClear.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btClear.Location = new System.Drawing.Point(576, 25);
            this.btClear.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(75, 23);
            this.btClear.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btClear.TabIndex = 2;
            this.btClear.Text = "完全清空";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // btCancel
            // 
            this.btCancel.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btCancel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btCancel.Location = new System.Drawing.Point(424, 23);
            this.btCancel.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "取消";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btPriv
            // 
            this.btPriv.BackGroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(228)))), ((int)(((byte)(238)))));
            this.btPriv.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(200)))), ((int)(((byte)(221)))));
            this.btPriv.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btPriv.Location = new System.Drawing.Point(92, 25);
            this.btPriv.MouseOverColor = System.Drawing.Color.FromArgb(((int)(((byte)(156)))), ((int)(((byte)(211)))), ((int)(((byte)(250)))));
            this.btPriv.Name = "btPriv";
            this.btPriv.Size = new System.Drawing.Size(75, 23);
            this.btPriv.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btPriv.TabIndex = 0;
            this.btPriv.Text = "上一步";
            this.btPriv.UseVisualStyleBackColor = true;
            this.btPriv.Click += new System.EventHandler(this.btPriv_Click);
            // 
            // MyPcCrownListAdds2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(934, 774);
            this.CloseButton = true;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.cbRow);
            this.Controls.Add(this.label54);
            this.Controls.Add(this.cbCol);
            this.Controls.Add(this.label53);
            this.Controls.Add(this.label52);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lbTip);
            this.Controls.Add(this.plStep);
            this.HeaderText = "添加皇冠列表";
            this.Name = "MyPcCrownListAdds2";
            this.Text = "添加皇冠列表";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MyCrownListAdds2_FormClosed);
            this.Load += new System.EventHandler(this.MyCrownListAdds2_Load);
            this.Shown += new System.EventHandler(this.MyCrownListAdds2_Shown);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.plStep, 0);
            this.Controls.SetChildIndex(this.lbTip, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.label52, 0);
            this.Controls.SetChildIndex(this.label53, 0);
            this.Controls.SetChildIndex(this.cbCol, 0);
            this.Controls.SetChildIndex(this.label54, 0);
            this.Controls.SetChildIndex(this.cbRow, 0);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.plStep.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.plShow.ResumeLayout(false);
            this.plShow.PerformLayout();
            this.panel_warning.ResumeLayout(false);
            this.panel_warning.PerformLayout();
            this.plRowCol.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel plStep;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_first;
        private System.Windows.Forms.Label lbTip;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel plShow;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Label label51;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label53;
        private Melrorix.MyControl.MyComboBox cbCol;
        private Melrorix.MyControl.MyComboBox cbRow;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.Panel panel2;
        private Melrorix.MyControl.MyButton btOK;
        private Melrorix.MyControl.MyButton btClear;
        private Melrorix.MyControl.MyButton btCancel;
        private Melrorix.MyControl.MyButton btPriv;
        private System.Windows.Forms.Panel panel_warning;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label_Warning;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Panel plRowCol;
        private MyTableRowsColsEdit tbRowColEdit;
    }
}
