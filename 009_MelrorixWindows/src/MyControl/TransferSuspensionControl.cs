/*
 * A small floating badge that shows finished/total counts for uploads and downloads and can be
 * dragged inside its parent. MouseDown on the control or any child records the grab point,
 * MouseMove shifts the control by the pointer delta clamped to the parent's size, and MouseUp ends
 * the drag. IsMoving is public so a click handler can tell a drag from a plain click. Clicks on
 * the child icons and labels are re-raised as this control's own Click.
 */
using System;
using System.Windows.Forms;


namespace Melrorix.Windows.MyControl
{
    public partial class TransferSuspensionControl : UserControl
    {
        /// <summary>
        /// Reset on every MouseDown and set true by any MouseMove while the button is held, even a
        /// move of zero pixels.
        /// </summary>
        public bool IsMoving = false; //指示是否发生移动了 -，-，鼠标可能没动，但跳了个动作之类...            

        /// <summary>
        /// The grab point in the coordinates of whichever control got the MouseDown. That control
        /// moves with the pointer, so e.X - xPos stays the step of each move.
        /// </summary>
        private int xPos = 0;  //记录上一次处理后的位置
        private int yPos = 0;

        private bool moveFlag = false; //是否移动


        public TransferSuspensionControl()
        {
            InitializeComponent();

            // Forwards child clicks through OnClick, so subscribers to this control's Click also
            // see clicks on its pictures and labels.
            pictureBox1.Click += new EventHandler(base_Click);
            pictureBox2.Click += new EventHandler(base_Click);
            this.lbDownInfo.Click += new EventHandler(base_Click);
            this.lbUpInfo.Click += new EventHandler(base_Click);

            // Starts both counters at "0/0".
            RefreshShowCount(0, 0, 0, 0);
        }

        private void base_Click(object sender, EventArgs e)
        {
            base.OnClick(e);
        }

        /// <summary>
        /// 刷新窗口显示数量
        /// </summary>
        /// <param name="finishedUpCount"></param>
        /// <param name="allUpCount"></param>
        /// <param name="finishedDownCount"></param>
        /// <param name="allDownCount"></param>
        public void RefreshShowCount(int finishedUpCount, int allUpCount, int finishedDownCount, int allDownCount)
        {
            // The text is finished/total, so 3 of 5 uploads shows "3/5". Both labels are set
            // through MyControlDelegate.Control_Text.
            MyControlDelegate.Control_Text(lbUpInfo, String.Format("{0}/{1}", finishedUpCount, allUpCount));
            MyControlDelegate.Control_Text(lbDownInfo, String.Format("{0}/{1}", finishedDownCount, allDownCount));
        }

        public void SetVisible(bool visible)
        {
            // Visibility is changed through MyControlDelegate.Control_Visible rather than by
            // setting Visible directly.
            MyControlDelegate.Control_Visible(this, visible);
        }


        private void TransferSuspensionControl_MouseDown(object sender, MouseEventArgs e)
        {
            this.IsMoving = false; //假定 对象在原地不动...
            moveFlag = true;

            xPos = e.X;
            yPos = e.Y;
        }

        private void TransferSuspensionControl_MouseUp(object sender, MouseEventArgs e)
        {
            moveFlag = false;
        }

        private void TransferSuspensionControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.moveFlag)
            {
                // Example: a grab at x 10 and a move event at x 25 shift Left by 15.
                int iLeft = this.Left + Convert.ToInt16(e.X - xPos);
                int iTop = this.Top + Convert.ToInt16(e.Y - yPos);

                //限制
                if (iLeft < 0) iLeft = 0;
                // The clamps keep the control between 0 and the parent's Width or Height minus the
                // control's own size.
                if (iLeft > this.Parent.Width - this.Width) iLeft = this.Parent.Width - this.Width;
                if (iTop < 0) iTop = 0;
                if (iTop > this.Parent.Height - this.Height) iTop = this.Parent.Height - this.Height;

                // Any accepted move marks a drag, even if the clamps leave the control where it
                // was.
                IsMoving = true; //既然移动了，可见不是原地不动了....

                this.Left = iLeft;
                this.Top = iTop;
            }
        }
    }
}
