/*
 * A user control that serves as the title bar of a popup form. A Header1 strip fills the control,
 * and three HeaderButtons sit on top of it for minimize, maximize and close. Button clicks and
 * double-clicks on the strip change the parent Form's WindowState. The close button first raises
 * DialogHeaderClosing so that a handler can cancel the close. Pressing and dragging on the strip
 * moves the parent form, using mouseOffset and isMouseDown, which MouseDown, MouseMove and MouseUp
 * share. The handlers that act on the window cast Parent to Form, so the control has to sit
 * directly on a Form.
 */
using System;
using System.Drawing;
using RENNOTIA.Log;
using Melrorix.MyControl.Properties;
using System.Windows.Forms;
using TraceFramework;

namespace Melrorix.MyControl.MyControl
{
    /// <summary>
    /// 弹出窗口的顶部控件
    /// </summary>
    public partial class DialogHeader : UserControl
    {
        public DialogHeader()
        {
            InitializeComponent();
        }

        private void header11_SizeChanged(object sender, EventArgs e)
        {
            // The buttons are placed from the right edge, 25 px apart and each 20 px wide. With a
            // width of 400, close lands at x=370, max at 345 and min at 320. This handler listens
            // to header11, which is docked Fill, so header11's size tracks this.Width.
            btnClose.Location = new Point(this.Width - 30, 2);
            btnMax.Location = new Point(this.Width - 55, 2);
            btnMin.Location = new Point(this.Width - 80, 2);           
        }
        /// <summary>
        /// 是否显示最大化按钮
        /// </summary>
        public bool MaximizeBox
        {
            // Hiding the button leaves the other buttons where they are, and it also turns off
            // double-click maximizing in header_MouseDoubleClick.
            get { return btnMax.Visible; }
            set { btnMax.Visible = value; }
        }

        /// <summary>
        /// 是否显示最小化按钮
        /// </summary>
        public bool MinimizeBox
        {
            get { return btnMin.Visible; }
            set { btnMin.Visible = value; }
        }

        /// <summary>
        /// 是否显示关闭按钮
        /// </summary>
        public bool CloseBox
        {
            get { return btnClose.Visible; }
            set { btnClose.Visible = value; }
        }  

        /// <summary>
        /// 标题栏上显示的文字
        /// </summary>
        public string Title
        {
            // Forwards to header11, whose setter repaints at once.
            get { return header11.Title; }
            set { header11.Title = value; }            
        }

        /// <summary>
        /// Raised only by the close button, before the form closes. If any handler leaves Cancel
        /// true, the form stays open.
        /// </summary>
        public event EventHandler<DialogHeaderClosingEventArgs> DialogHeaderClosing;

        private void header_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // 双击标题栏可以窗口最大化或还原
            if (this.btnMax.Visible)
            {
                // 每次调用DoubleClick事件的时候都需要重设最大尺寸,最大比重的范围有可能因为调整分辨率等原因发生变化
                if ((this.Parent as Form).WindowState != FormWindowState.Maximized)
                {
                    (this.Parent as Form).MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
                    (this.Parent as Form).WindowState = FormWindowState.Maximized;
                }
                else
                {
                    (this.Parent as Form).WindowState = FormWindowState.Normal;                   
                }
            }
        }

        /// <summary>
        /// Shared Click handler for all three buttons. It finds which button fired by comparing its
        /// Name with each field's Name.
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            HeaderButton hb = sender as HeaderButton;

            Form fm = this.Parent as Form;
            // Runs on every click, including minimize and close. This caps a later maximize at the
            // primary screen's working area, so the taskbar stays uncovered even if the resolution
            // has changed.
            fm.MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            
            if (hb.Name == this.btnClose.Name)
            {                
                // If focus can't move to the button, for example because another control's
                // Validating handler cancels, Focused stays false and nothing happens.
                this.btnClose.Focus();                
                if (this.btnClose.Focused)
                {   
                    // 执行下面的逻辑之前先触发一次Closing的事件
                    bool returnValue = false;

                    // With no subscribers, returnValue stays false and the form closes. All
                    // handlers share the same e1, so the Cancel value the last handler leaves
                    // decides the outcome.
                    if (this.DialogHeaderClosing != null)
                    {
                        DialogHeaderClosingEventArgs e1 = new DialogHeaderClosingEventArgs();

                        this.DialogHeaderClosing(this, e1);
                        returnValue = e1.Cancel;
                    }
					
                    if( returnValue == false)
                        fm.Close();					
                }
            }
            else if (hb.Name == this.btnMax.Name)
            {
                // Toggles between maximized and normal. The size cap for the maximized state was
                // already set above.
                if (fm.WindowState == FormWindowState.Maximized)
                {
                    fm.WindowState = FormWindowState.Normal;
                    
                }
                else
                {
                    fm.WindowState = FormWindowState.Maximized;
                }
            }
            else if (hb.Name == this.btnMin.Name)
            {
                fm.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// The negated cursor position inside the header at the moment of the press. A press at
        /// (100, 10) stores (-100, -10).
        /// </summary>
        private Point mouseOffset;
        /// <summary>
        /// Only a left-button press sets it, and only a left-button release clears it.
        /// </summary>
        private bool isMouseDown = false;  //当鼠标按下时可以移动窗口，其余情况下都不能移动窗口

        private void Main_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                mouseOffset = new Point(-e.X, -e.Y); //鼠标的横纵位置的负值,赋值给mouseOffset

                isMouseDown = true;
            }
        }

        private void Main_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = false;
            }
        }

        private void Main_MouseMove(object sender, MouseEventArgs e)
        {
            // 当鼠标没有按下的时候,不管鼠标移动到什么地方,都不允许窗体移动
            if (isMouseDown)
            {
                Form fm = this.Parent as Form;           
                // Control.MousePosition is in screen coordinates. Adding the offset keeps the
                // grabbed point under the cursor: a cursor at (600, 300) with an offset of (-100,
                // -10) moves the form to (500, 290).
                Point mousePosition = Control.MousePosition;
                mousePosition.Offset(mouseOffset.X, mouseOffset.Y); // 将偏移量加到当前mousePosition上		
                fm.Location = mousePosition;// 将现在鼠标的位置赋值给窗体的Location
            }
        }
    }

    /// <summary>
    /// 弹出窗口标题栏控件的事件类
    /// </summary>
    public class DialogHeaderClosingEventArgs : EventArgs
    {
        /// <summary>
        /// 设置保存出现问题等类型的情况发生的时候可以取消关闭动作的属性
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        public DialogHeaderClosingEventArgs()
        {
            // Defaults to false, so the close goes ahead unless a handler sets it.
            this.Cancel = false;
        }
    }
}
