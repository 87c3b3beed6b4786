/*
 * Shows the result of one account download in a dialog. ShowTransferDatas puts the elapsed whole
 * seconds in the header and the account name and ID in the top label, and adds a progress bar
 * built in code. It then fills the scrolling panel with one coloured row per transfer data item,
 * stacking the rows through the labelLocation field that CreateLabel advances. Clicking the
 * details label or its icon toggles the dialog between a tall and a short height, and the finish
 * button closes it.
 */
using System;
using System.Windows.Forms;

using Melrorix.MyControl;
using Melrorix.Windows.MyClass.TransferLogic.Interfaces;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using System.Drawing;
using TransferState = RENNOTIA.Model.MelrorixEnum.TransferState;

namespace Melrorix.Windows.MyControl
{
    public partial class AccountDownResult : MyDialogForm
    {
        public AccountDownResult()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Starts true to match the contraction icon the designer sets on pictureBox1, and each
        /// toggle flips it.
        /// </summary>
        bool isExpand = true;
        /// <summary>
        /// Y offset of the next row inside panel_info. CreateLabel reads it and then adds 20, so
        /// rows land at 0, 20, 40 and so on.
        /// </summary>
        int labelLocation = 0;

        public void ShowTransferDatas(ITransfer transfer)
        {
            var dtTime = transfer.EndTime - transfer.BeginTime;
            // The cast truncates toward zero, so 12.9 seconds shows as 12.
            long intSecond = (long)dtTime.Value.TotalSeconds;
            this.HeaderText = "下载账户数据  "+intSecond+"秒";
            lbl_account.Text = transfer.AccountName + "(" + transfer.AccountState.AccountID.ToString() + ")";

            // Placed at y 85, just below the 总进度 label (y 65, height 20). The left and right
            // anchors make it stretch with the dialog width.
            MyProgressBar bar = new MyProgressBar();
            bar.Location = new Point(20, 85);
            bar.Size = new Size(470, 20);
            bar.Anchor = AnchorStyles.Right | AnchorStyles.Top | AnchorStyles.Left;
            bar.Value = transfer.ProgressValue;
            this.Controls.Add(bar);
            // With no items, the header, account label and bar are already set and the details
            // panel stays empty.
            if (transfer.TransferDatas==null)
            {
                return;
            }
            foreach (var item in transfer.TransferDatas)
            {
                var label = CreateLabel(item.Type);
                label.Text = item.Result;
                // Any state other than Error or Success keeps the black text that CreateLabel
                // sets.
                if (item.State == TransferState.Error)
                {
                    label.ForeColor = Color.Red;
                }
                if (item.State == TransferState.Success)
                {
                    label.ForeColor = Color.Green;
                } 
                panel_info.Controls.Add(label);
            }
            // Scrolls toward the far corner so the newest rows are in view. WinForms clamps values
            // past the scroll range.
            panel_info.AutoScrollPosition = new Point(panel_info.Right, panel_info.Bottom);
        }

        /// <summary>
        /// Each row is named after the item's Type and sized to fit inside the 470-wide panel with
        /// room for the scrollbar.
        /// </summary>
        private Label CreateLabel(string name)
        {
            Label lbl = new Label();
            lbl.Name = name;
            lbl.Size = new Size(445, 20);
            lbl.Font = new Font(new FontFamily("宋体"), 9.0F);
            lbl.ForeColor = Color.Black;
            lbl.Location = new Point(3, labelLocation);
            lbl.Margin = new Padding(2);
            labelLocation += 20;
            // Hover highlight. On leave the colour is set to White rather than to the colour the
            // row had before.
            lbl.MouseEnter += (sender, e) =>
            {
                lbl.BackColor = Color.FromArgb(170, 218, 255);
            };
            lbl.MouseLeave += (sender, e) =>
            {
                lbl.BackColor = Color.White;
            };
            return lbl;
        }

        /// <summary>
        /// Does the same toggle as pictureBox1_Click, so the text and the icon behave alike. At 140
        /// the dialog ends just below this row (y 115), which hides the details panel.
        /// </summary>
        private void label1_Click(object sender, EventArgs e)
        {
            this.isExpand = !isExpand;
            if (isExpand)
            {
                pictureBox1.BackgroundImage = Properties.Resources.contraction;
                this.Height = 400;
            }
            else
            {
                pictureBox1.BackgroundImage = Properties.Resources.expand1;
                this.Height = 140;
            }
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            this.isExpand = !isExpand;
            if (isExpand)
            {
                pictureBox1.BackgroundImage = Properties.Resources.contraction;
                this.Height = 400;
            }
            else
            {
                pictureBox1.BackgroundImage = Properties.Resources.expand1;
                this.Height = 140;
            } 
        }

        /// <summary>
        /// The finish button closes the dialog.
        /// </summary>
        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
