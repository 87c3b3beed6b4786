namespace Melrorix.Windows
{
    partial class UrlTraceDialog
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.label_Count = new System.Windows.Forms.Label();
            this.label_Head = new System.Windows.Forms.Label();
            this.cbFlow = new Melrorix.MyControl.MyControl.MyCheckBox();
            this.tbFlowName = new Melrorix.MyControl.MyBaseTextBox();
            this.tbFlowValue = new Melrorix.MyControl.MyBaseTextBox();
            this.cbKeyword = new Melrorix.MyControl.MyControl.MyCheckBox();
            this.tbKeywordName = new Melrorix.MyControl.MyBaseTextBox();
            this.cbIdea = new Melrorix.MyControl.MyControl.MyCheckBox();
            this.tbIdeaName = new Melrorix.MyControl.MyBaseTextBox();
            this.lbError = new System.Windows.Forms.Label();
            this.btOK = new Melrorix.MyControl.MyButton();
            this.btCancel = new Melrorix.MyControl.MyButton();
            this.SuspendLayout();
            // 
            // label_Count
            // 
            this.label_Count.AutoSize = true;
            this.label_Count.Location = new System.Drawing.Point(20, 45);
            this.label_Count.Name = "label_Count";
            // 
            // label_Head
            // 
            this.label_Head.AutoSize = true;
            this.label_Head.Location = new System.Drawing.Point(130, 58);
            this.label_Head.Name = "label_Head";
            this.label_Head.Text = "参数名            参数值";
            // 
            // cbFlow
            // 
            this.cbFlow.AutoSize = true;
            this.cbFlow.Location = new System.Drawing.Point(20, 75);
            this.cbFlow.Name = "cbFlow";
            this.cbFlow.Text = "流量来源";
            // 
            // tbFlowName
            // 
            this.tbFlowName.Location = new System.Drawing.Point(130, 72);
            this.tbFlowName.Name = "tbFlowName";
            this.tbFlowName.Size = new System.Drawing.Size(100, 21);
            this.tbFlowName.Text = "src";
            // 
            // tbFlowValue
            // 
            this.tbFlowValue.Location = new System.Drawing.Point(245, 72);
            this.tbFlowValue.Name = "tbFlowValue";
            this.tbFlowValue.Size = new System.Drawing.Size(100, 21);
            this.tbFlowValue.Text = "sem";
            // 
            // cbKeyword
            // 
            this.cbKeyword.AutoSize = true;
            this.cbKeyword.Location = new System.Drawing.Point(20, 107);
            this.cbKeyword.Name = "cbKeyword";
            this.cbKeyword.Text = "关键词ID";
            // 
            // tbKeywordName
            // 
            this.tbKeywordName.Location = new System.Drawing.Point(130, 104);
            this.tbKeywordName.Name = "tbKeywordName";
            this.tbKeywordName.Size = new System.Drawing.Size(100, 21);
            this.tbKeywordName.Text = "kwid";
            // 
            // cbIdea
            // 
            this.cbIdea.AutoSize = true;
            this.cbIdea.Location = new System.Drawing.Point(20, 139);
            this.cbIdea.Name = "cbIdea";
            this.cbIdea.Text = "创意ID";
            // 
            // tbIdeaName
            // 
            this.tbIdeaName.Location = new System.Drawing.Point(130, 136);
            this.tbIdeaName.Name = "tbIdeaName";
            this.tbIdeaName.Size = new System.Drawing.Size(100, 21);
            this.tbIdeaName.Text = "creative";
            // 
            // lbError
            // 
            this.lbError.AutoSize = true;
            this.lbError.ForeColor = System.Drawing.Color.Red;
            this.lbError.Location = new System.Drawing.Point(20, 171);
            this.lbError.Name = "lbError";
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(100, 196);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.Text = "确定";
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(195, 196);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.Text = "取消";
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // UrlTraceDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 236);
            this.CloseButton = true;
            this.Controls.Add(this.label_Count);
            this.Controls.Add(this.label_Head);
            this.Controls.Add(this.cbFlow);
            this.Controls.Add(this.tbFlowName);
            this.Controls.Add(this.tbFlowValue);
            this.Controls.Add(this.cbKeyword);
            this.Controls.Add(this.tbKeywordName);
            this.Controls.Add(this.cbIdea);
            this.Controls.Add(this.tbIdeaName);
            this.Controls.Add(this.lbError);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.btCancel);
            this.HeaderText = "追踪URL设置";
            this.Name = "UrlTraceDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "追踪URL设置";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label_Count;
        private System.Windows.Forms.Label label_Head;
        private Melrorix.MyControl.MyControl.MyCheckBox cbFlow;
        private Melrorix.MyControl.MyBaseTextBox tbFlowName;
        private Melrorix.MyControl.MyBaseTextBox tbFlowValue;
        private Melrorix.MyControl.MyControl.MyCheckBox cbKeyword;
        private Melrorix.MyControl.MyBaseTextBox tbKeywordName;
        private Melrorix.MyControl.MyControl.MyCheckBox cbIdea;
        private Melrorix.MyControl.MyBaseTextBox tbIdeaName;
        private System.Windows.Forms.Label lbError;
        private Melrorix.MyControl.MyButton btOK;
        private Melrorix.MyControl.MyButton btCancel;
    }
}
