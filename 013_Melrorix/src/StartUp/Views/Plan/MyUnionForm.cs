using System.Windows.Forms;

namespace Melrorix.StartUp.Views.Plan
{
    /// <summary>
    /// Asks whether the selected plans join the content union; IsUnion is the answer.
    /// </summary>
    public class MyUnionForm : Form
    {
        private readonly CheckBox ckUnion;

        public MyUnionForm(bool joinUnion)
        {
            Text = "是否内容关联";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(240, 90);
            ckUnion = new CheckBox { Text = "参与内容关联", Checked = joinUnion, Left = 20, Top = 15, AutoSize = true };
            var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Left = 40, Top = 50 };
            var cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Left = 130, Top = 50 };
            Controls.AddRange(new Control[] { ckUnion, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public bool IsUnion
        {
            get { return ckUnion.Checked; }
        }
    }
}
