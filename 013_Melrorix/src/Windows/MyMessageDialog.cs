/*
 * Shows a message box on a custom dialog form, with an icon chosen from a DialogType, a message
 * label and a row of buttons built from a MessageBoxButtons value. Every constructor runs
 * InitializeComponent first, so the form already has its size when the button setter centres the
 * buttons along the bottom edge. Each button carries its DialogResult in Tag. Clicking one stores
 * that result, clears the no-result flag and closes the form. If the form closes any other way,
 * the FormClosed handler supplies a default result for the chosen button set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melrorix.Windows.Properties;
using Melrorix.Language;
using RENNOTIA.Common;
using Melrorix.MyControl;

namespace Melrorix.Windows
{
    public class MyMessageDialog : MyDialogForm
    {
        #region 字段

        /// <summary>
        /// Layout values in pixels: the gap between buttons and from the bottom edge, and each
        /// button's size, read by GetButtonPoint and CreateButton.
        /// </summary>
        private int interval_width = 20;//边框与按钮间宽度
        private int interval_height = 20;//边框与按钮间高度
        private int iBut_width = 70;//按钮宽度设置
        private int iBut_height = 22;//按钮高度设置

        private MessageBoxButtons _iMessageBoxButtons;
        /// <summary>
        /// Stays true until a button is clicked; FormClosed reads it to decide whether a default
        /// result has to be supplied.
        /// </summary>
        private bool aDialogResultNone = true;
        private DialogType _type;

        private IContainer components = null;
        private Label label1;
        private Label label_Image;
        private Label label_Text;

        #endregion

        #region 属性

        /// <summary>
        /// Each set adds new buttons to Controls and does not remove existing ones, so the
        /// constructors set it exactly once, after the form has been sized. Points come from
        /// GetButtonPoint in left-to-right order, so the first result listed in each case is the
        /// leftmost button. Any value outside the six cases creates no buttons.
        /// </summary>
        private MessageBoxButtons iMessageBoxButtons
        {
            get { return _iMessageBoxButtons; }
            set
            {
                //设置自己定义的button
                _iMessageBoxButtons = value;

                List<Point> pList;
                switch (_iMessageBoxButtons)
                {
                    case MessageBoxButtons.AbortRetryIgnore:
                        pList = GetButtonPoint(3);
                        CreateButton(DialogResult.Abort, pList[0]);
                        CreateButton(DialogResult.Retry, pList[1]);
                        CreateButton(DialogResult.Ignore, pList[2]);
                        break;
                    case MessageBoxButtons.OK:
                        pList = GetButtonPoint(1);
                        CreateButton(DialogResult.OK, pList[0]);
                        break;
                    case MessageBoxButtons.OKCancel:
                        pList = GetButtonPoint(2);
                        CreateButton(DialogResult.OK, pList[0]);
                        CreateButton(DialogResult.Cancel, pList[1]);
                        break;
                    case MessageBoxButtons.RetryCancel:
                        pList = GetButtonPoint(2);
                        CreateButton(DialogResult.Retry, pList[0]);
                        CreateButton(DialogResult.Cancel, pList[1]);
                        break;
                    case MessageBoxButtons.YesNo:
                        pList = GetButtonPoint(2);
                        CreateButton(DialogResult.Yes, pList[0]);
                        CreateButton(DialogResult.No, pList[1]);
                        break;
                    case MessageBoxButtons.YesNoCancel:
                        pList = GetButtonPoint(3);
                        CreateButton(DialogResult.Yes, pList[0]);
                        CreateButton(DialogResult.No, pList[1]);
                        CreateButton(DialogResult.Cancel, pList[2]);
                        break;
                }
            }
        }

        /// <summary>
        /// 设置标题内容
        /// </summary>
        public string Title
        {
            // Forwards to HeaderText of the base MyDialogForm rather than to the window's Text.
            set
            {
                this.HeaderText = value;
            }
            get
            {
                return this.HeaderText;
            }
        }

        public DialogType Type
        {
            // Stores the type and swaps the icon at once; there is no getter.
            set
            {
                _type = value;
                RefreshImage();
            }
        }

        /// <summary>
        /// 设置Message内容
        /// </summary>
        public string Message
        {
            // Writes straight into the label; the title-and-type constructor never sets it, so the
            // label stays empty there.
            set
            {
                label_Text.Text = value;
            }
        }

        #endregion

        #region 构造函数

        public MyMessageDialog()
        {
            InitializeComponent();
            // Keeps the dialog above windows that are not topmost.
            TopMost = true;
        }

        public MyMessageDialog(string title, string message, DialogType type, MessageBoxButtons aMessageBoxButtons)
            : this()
        {
            Title = title;
            Type = type;
            Message = message;
            iMessageBoxButtons = aMessageBoxButtons;
        }

        public MyMessageDialog(string title, string message, DialogType type)
            : this()
        {
            Title = title;
            Type = type;
            Message = message;
            iMessageBoxButtons = MessageBoxButtons.OK;
        }

        public MyMessageDialog(string title, DialogType type)
            : this()
        {
            Title = title;
            Type = type;

            // No message is set here, but an OK button is still created so the dialog can be
            // dismissed.
            iMessageBoxButtons = MessageBoxButtons.OK;
        }

        #endregion

        #region 事件

        /// <summary>
        /// Runs on every close. When no button was clicked, for example when the close button was
        /// used, it picks a result per button set: Ignore for AbortRetryIgnore, OK for OK, No for
        /// YesNo, and Cancel for the three sets that contain Cancel. Example: closing a YesNo
        /// dialog without a click gives DialogResult.No.
        /// </summary>
        private void MyMessageDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (aDialogResultNone)
            {
                switch (iMessageBoxButtons)
                {
                    case MessageBoxButtons.AbortRetryIgnore:
                        DialogResult = DialogResult.Ignore;
                        break;
                    case MessageBoxButtons.OK:
                        DialogResult = DialogResult.OK;
                        break;
                    case MessageBoxButtons.OKCancel:
                        DialogResult = DialogResult.Cancel;
                        break;
                    case MessageBoxButtons.RetryCancel:
                        DialogResult = DialogResult.Cancel;
                        break;
                    case MessageBoxButtons.YesNo:
                        DialogResult = DialogResult.No;
                        break;
                    case MessageBoxButtons.YesNoCancel:
                        DialogResult = DialogResult.Cancel;
                        break;
                }
            }
        }
       
        /// <summary>
        /// 获取按钮绘制区域
        /// </summary>
        /// <param name="aNumber">按钮个数</param>
        private List<Point> GetButtonPoint(int aNumber)
        {
            // Centres the row: its width is n buttons plus n-1 gaps. Example with a form width of
            // 360 and two buttons: (360 - (2*70 + 20)) / 2 = 100, so the buttons start at x = 100
            // and x = 190. It uses the whole form width, not the client width.
            int x = (base.Width - (iBut_width * aNumber + interval_width * (aNumber - 1)))/2;

            // Puts each button's bottom edge interval_height above the form's bottom; with a
            // height of 210 this gives y = 210 - 20 - 22 = 168.
            int y = base.Height - interval_height - iBut_height;

            List<Point> aList = new List<Point>();

            for (int i = 0; i < aNumber; i++)
            {
                aList.Add(new Point(x + (iBut_width + interval_width) * i, y));
            }

            return aList;
        }

        /// <summary>
        /// 创建按钮
        /// </summary>
        private void CreateButton(DialogResult aDialogResult, Point aPoint)
        {
            MyButton button = new MyButton();
            button.Size = new Size(iBut_width, iBut_height);
            // Tag holds the result that iBut_Click casts back. Name is the enum name, such as
            // "OK".
            button.Tag = aDialogResult;
            button.Location = aPoint;
            button.Name = aDialogResult.ToString();

            // Each of the seven results gets a fixed caption; any other value leaves the caption
            // empty.
            switch (aDialogResult)
            {
                case DialogResult.Abort:
                    button.Text = "中止";
                    break;
                case DialogResult.Cancel:
                    button.Text = "取消";
                    break;
                case DialogResult.Ignore:
                    button.Text = "忽略";
                    break;
                case DialogResult.No:
                    button.Text = "否";
                    break;
                case DialogResult.OK:
                    button.Text = "确定";
                    break;
                case DialogResult.Retry:
                    button.Text = "重试";
                    break;
                case DialogResult.Yes:
                    button.Text = "是";
                    break;
            }

            button.Click += new EventHandler(iBut_Click);

            this.Controls.Add(button);
        }

        /// <summary>
        /// 按钮点击时，返回按钮对应的DialogResult并关闭窗口
        /// </summary>
        private void iBut_Click(object sender, EventArgs e)
        {
            // Only buttons built by CreateButton are wired to this handler, so the Tag always
            // holds a DialogResult.
            Control control = (Control)sender;

            DialogResult = (DialogResult)control.Tag;
            // The flag is cleared before closing because FormClosed fires during the close and
            // would otherwise overwrite the clicked result.
            aDialogResultNone = false;
            MyTools.FormClose(this);
        }

        #endregion


        private void RefreshImage()
        {
            // Only three types have an icon. Any other DialogType keeps the image label_Image
            // already shows, which starts as the question icon.
            if (_type == DialogType.WARNING)
            {
                label_Image.Image = Resources.icon_warning;
            }
            else if (_type == DialogType.QUESTION)
            {
                label_Image.Image = Resources.icon_question;
            }
            else if (_type == DialogType.SUCCESS)
            {
                label_Image.Image = Resources.icon_success;
            }     
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. A label 420 pixels wide and 1 pixel high at y = 150 serves as a divider
        /// line. The icon sits at the left, the message label is to its right, and the client area
        /// is 360 by 210. Each SetChildIndex(…, 0) call brings that control to the front, so
        /// label_Image ends up topmost. FormClosed is wired here, so every constructor gets the
        /// default-result handling.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label_Text = new Label();
            this.label_Image = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = Color.FromArgb(161, 190, 206);
            this.label1.Location = new Point(20, 150);
            this.label1.Name = "label1";
            this.label1.Size = new Size(420, 1);
            this.label1.TabIndex = 1;
            // 
            // label_Text
            // 
            this.label_Text.Font = new Font("SimSun", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.label_Text.Location = new Point(78, 50);
            this.label_Text.Name = "label_Text";
            this.label_Text.Size = new Size(259, 87);
            this.label_Text.TabIndex = 5;
            // 
            // label_Image
            // 
            this.label_Image.Image = Resources.icon_question;
            this.label_Image.Location = new Point(20, 50);
            this.label_Image.Name = "label_Image";
            this.label_Image.Size = new Size(45, 45);
            this.label_Image.TabIndex = 4;
            // 
            // MyMessageDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(360, 210);
            this.CloseButton = true;
            this.Controls.Add(this.label_Image);
            this.Controls.Add(this.label_Text);
            this.Controls.Add(this.label1);
            this.Icon = Resources.melrorix_ico;
            this.Name = "MyMessageDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "";
            this.FormClosed += new FormClosedEventHandler(this.MyMessageDialog_FormClosed);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label_Text, 0);
            this.Controls.SetChildIndex(this.label_Image, 0);
            this.ResumeLayout(false);
        }

    }
}
