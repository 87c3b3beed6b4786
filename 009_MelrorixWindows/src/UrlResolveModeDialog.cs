/*
 * Asks the user whether newly entered conversion data should be added to existing history or
 * replace it, exposing the choice as NumMode. NumMode starts true to match the sum option being
 * checked by default, and both radio handlers copy rbSum.Checked, so it is true exactly when the
 * sum option is selected. The buttons set DialogResult to OK or Cancel and close the form; the
 * caller reads NumMode afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Melrorix.MyControl;
using Melrorix.Language;

namespace Melrorix.Windows
{
    public class UrlResolveModeDialog : MyDialogForm
    {
        public bool NumMode { get; set; }

        public UrlResolveModeDialog()
        {
            InitializeComponent();
            NumMode = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnCommit_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void UrlResolveModeDialog_Load(object sender, EventArgs e)
        {

        }

        private void rbSum_CheckedChanged(object sender, EventArgs e)
        {
            this.NumMode = rbSum.Checked;
        }

        private void rbNew_CheckedChanged(object sender, EventArgs e)
        {
            // Reads rbSum, not rbNew, so selecting the replace option sets NumMode to false.
            this.NumMode = rbSum.Checked;
        }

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
            this.label_line = new System.Windows.Forms.Label();
            this.btnCancel = new Melrorix.MyControl.MyButton();
            this.btnCommit = new Melrorix.MyControl.MyButton();
            this.myLabel1 = new Melrorix.MyControl.MyLabel();
            this.rbSum = new Melrorix.MyControl.MyRadioButton();
            this.rbNew = new Melrorix.MyControl.MyRadioButton();
            this.myLabel2 = new Melrorix.MyControl.MyLabel();
            this.myLabel3 = new Melrorix.MyControl.MyLabel();
            this.SuspendLayout();
            // 
            // dialogHeader1
            // 
            this.dialogHeader1.CloseBox = true;
            this.dialogHeader1.Size = new System.Drawing.Size(491, 34);
            this.dialogHeader1.Title = "提示";
            // 
            // label_line
            // 
            this.label_line.BackColor = System.Drawing.Color.FromArgb(229, 229, 229);
            this.label_line.Location = new System.Drawing.Point(12, 244);
            this.label_line.Name = "label_line";
            this.label_line.Size = new System.Drawing.Size(460, 1);
            this.label_line.TabIndex = 38;
            // 
            // btnCancel
            // 
            this.btnCancel.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btnCancel.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.Location = new System.Drawing.Point(260, 257);
            this.btnCancel.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(96, 22);
            this.btnCancel.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btnCancel.TabIndex = 35;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnCommit
            // 
            this.btnCommit.BackGroundColor = System.Drawing.Color.FromArgb(210, 228, 238);
            this.btnCommit.BorderColor = System.Drawing.Color.FromArgb(172, 200, 221);
            this.btnCommit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCommit.Location = new System.Drawing.Point(123, 257);
            this.btnCommit.MouseOverColor = System.Drawing.Color.FromArgb(156, 211, 250);
            this.btnCommit.Name = "btnCommit";
            this.btnCommit.Size = new System.Drawing.Size(96, 22);
            this.btnCommit.State = Melrorix.MyControl.MyButtonState.Normal;
            this.btnCommit.TabIndex = 36;
            this.btnCommit.Text = "确定";
            this.btnCommit.UseVisualStyleBackColor = true;
            this.btnCommit.Click += new System.EventHandler(this.btnCommit_Click);
            // 
            // myLabel1
            // 
            this.myLabel1.AutoSize = true;
            this.myLabel1.Location = new System.Drawing.Point(24, 53);
            this.myLabel1.Name = "myLabel1";
            this.myLabel1.Size = new System.Drawing.Size(149, 12);
            this.myLabel1.TabIndex = 39;
            this.myLabel1.Text = "请选择转化数据的处理方式";
            // 
            // rbSum
            // 
            this.rbSum.AutoSize = true;
            this.rbSum.Checked = true;
            this.rbSum.Location = new System.Drawing.Point(41, 87);
            this.rbSum.Name = "rbSum";
            this.rbSum.Size = new System.Drawing.Size(95, 16);
            this.rbSum.TabIndex = 40;
            this.rbSum.TabStop = true;
            this.rbSum.Text = "累计历史数据";
            this.rbSum.UseVisualStyleBackColor = true;
            this.rbSum.CheckedChanged += new System.EventHandler(this.rbSum_CheckedChanged);
            // 
            // rbNew
            // 
            this.rbNew.AutoSize = true;
            this.rbNew.Location = new System.Drawing.Point(41, 163);
            this.rbNew.Name = "rbNew";
            this.rbNew.Size = new System.Drawing.Size(95, 16);
            this.rbNew.TabIndex = 41;
            this.rbNew.Text = "替换已有数据";
            this.rbNew.UseVisualStyleBackColor = true;
            this.rbNew.CheckedChanged += new System.EventHandler(this.rbNew_CheckedChanged);
            // 
            // myLabel2
            // 
            this.myLabel2.AutoSize = true;
            this.myLabel2.Location = new System.Drawing.Point(41, 119);
            this.myLabel2.Name = "myLabel2";
            this.myLabel2.Size = new System.Drawing.Size(389, 12);
            this.myLabel2.TabIndex = 42;
            this.myLabel2.Text = "将本次录入的转化数据在历史数据的基础上进行累加，适合持续分析数据";
            // 
            // myLabel3
            // 
            this.myLabel3.AutoSize = true;
            this.myLabel3.Location = new System.Drawing.Point(41, 193);
            this.myLabel3.Name = "myLabel3";
            this.myLabel3.Size = new System.Drawing.Size(233, 12);
            this.myLabel3.TabIndex = 43;
            this.myLabel3.Text = "清空历史数据，仅保留本次录入的转化数据";
            // 
            // UrlResolveModeDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(491, 297);
            this.CloseButton = true;
            this.Controls.Add(this.myLabel3);
            this.Controls.Add(this.myLabel2);
            this.Controls.Add(this.rbNew);
            this.Controls.Add(this.rbSum);
            this.Controls.Add(this.myLabel1);
            this.Controls.Add(this.label_line);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCommit);
            this.HeaderText = "提示";
            this.Icon = Melrorix.Windows.Properties.Resources.melrorix_ico;
            this.MaximumSize = new System.Drawing.Size(800, 650);
            this.Name = "UrlResolveModeDialog";
            this.Text = "URL解析模式选择";
            this.Load += new System.EventHandler(this.UrlResolveModeDialog_Load);
            this.Controls.SetChildIndex(this.dialogHeader1, 0);
            this.Controls.SetChildIndex(this.btnCommit, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.label_line, 0);
            this.Controls.SetChildIndex(this.myLabel1, 0);
            this.Controls.SetChildIndex(this.rbSum, 0);
            this.Controls.SetChildIndex(this.rbNew, 0);
            this.Controls.SetChildIndex(this.myLabel2, 0);
            this.Controls.SetChildIndex(this.myLabel3, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_line;
        private Melrorix.MyControl.MyButton btnCancel;
        private Melrorix.MyControl.MyButton btnCommit;
        private Melrorix.MyControl.MyLabel myLabel1;
        private Melrorix.MyControl.MyRadioButton rbSum;
        private Melrorix.MyControl.MyRadioButton rbNew;
        private Melrorix.MyControl.MyLabel myLabel2;
        private Melrorix.MyControl.MyLabel myLabel3;
    }
}
