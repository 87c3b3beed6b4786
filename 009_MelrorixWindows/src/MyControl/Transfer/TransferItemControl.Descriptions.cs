/*
 * Designer half of TransferItemControl. It lays out one 560×30 row holding the account name, a
 * current-account tip, a progress bar, an operator link and a one-pixel divider. It also wires the
 * link's click to lbOperator_LinkClicked. Dispose releases the components container before the
 * base disposal.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Melrorix.Windows.MyControl.Transfer
{
    partial class TransferItemControl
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
            this.lbOperator = new System.Windows.Forms.LinkLabel();
            this.pbProgress = new Melrorix.MyControl.MyProgressBar();
            this.lbAccountName = new Melrorix.MyControl.MyLabel();
            this.lbCurrentTip = new Melrorix.MyControl.MyLabel();
            this.label_line = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbOperator
            // 
            this.lbOperator.AutoSize = true;
            this.lbOperator.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lbOperator.Location = new System.Drawing.Point(509, 7);
            this.lbOperator.Name = "lbOperator";
            this.lbOperator.Size = new System.Drawing.Size(29, 12);
            this.lbOperator.TabIndex = 2;
            this.lbOperator.TabStop = true;
            this.lbOperator.Text = "打开";
            this.lbOperator.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbOperator_LinkClicked);
            // 
            // pbProgress
            // 
            this.pbProgress.BackColor = System.Drawing.SystemColors.Control;
            this.pbProgress.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(166)))), ((int)(((byte)(241)))));
            this.pbProgress.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.pbProgress.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(120)))), ((int)(((byte)(172)))));
            this.pbProgress.Location = new System.Drawing.Point(280, 2);
            this.pbProgress.Name = "pbProgress";
            this.pbProgress.ShowText = false;
            this.pbProgress.Size = new System.Drawing.Size(200, 23);
            this.pbProgress.TabIndex = 1;
            this.pbProgress.Text = "50%";
            this.pbProgress.Value = 50;
            // 
            // lbAccountName
            // 
            this.lbAccountName.AutoSize = true;
            this.lbAccountName.Location = new System.Drawing.Point(15, 7);
            this.lbAccountName.Name = "lbAccountName";
            this.lbAccountName.Size = new System.Drawing.Size(185, 12);
            this.lbAccountName.TabIndex = 0;
            this.lbAccountName.Text = "aaaaaaaaaa@mail.example(搜索)";
            // 
            // lbCurrentTip
            // 
            this.lbCurrentTip.AutoSize = true;
            this.lbCurrentTip.Location = new System.Drawing.Point(222, 7);
            this.lbCurrentTip.Name = "lbCurrentTip";
            this.lbCurrentTip.Size = new System.Drawing.Size(53, 12);
            this.lbCurrentTip.TabIndex = 3;
            this.lbCurrentTip.Text = "当前账号";
            // 
            // label_line
            // 
            this.label_line.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(218)))), ((int)(((byte)(225)))));
            this.label_line.Location = new System.Drawing.Point(5, 28);
            this.label_line.Name = "label_line";
            this.label_line.Size = new System.Drawing.Size(570, 1);
            this.label_line.TabIndex = 13;
            // 
            // TransferItemControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_line);
            this.Controls.Add(this.lbCurrentTip);
            this.Controls.Add(this.lbOperator);
            this.Controls.Add(this.pbProgress);
            this.Controls.Add(this.lbAccountName);
            this.Name = "TransferItemControl";
            this.Size = new System.Drawing.Size(560, 30);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// 账户名称
        /// </summary>
        private Melrorix.MyControl.MyLabel lbAccountName;

        /// <summary>
        /// 进度
        /// </summary>
        private Melrorix.MyControl.MyProgressBar pbProgress;
        
        /// <summary>
        /// 操作
        /// </summary>
        private System.Windows.Forms.LinkLabel lbOperator;

        /// <summary>
        /// The constructor hides this tip, and SetCurrentTipVisible shows it.
        /// </summary>
        private Melrorix.MyControl.MyLabel lbCurrentTip;
        /// <summary>
        /// Drawn as a label one pixel high to act as a divider under the row.
        /// </summary>
        private Label label_line;

    }
}
