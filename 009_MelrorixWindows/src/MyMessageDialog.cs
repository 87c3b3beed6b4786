/*
 * Builds a modal message box on top of MyDialogForm. The constructors set the header text, an icon
 * chosen by DialogType, the message and a MessageBoxButtons set. Assigning the button set creates
 * one to three buttons centred along the bottom edge through GetButtonPoint and CreateButton, and
 * each button keeps its DialogResult in Tag. A click clears the aDialogResultNone flag, sets
 * DialogResult and closes the form with MyTools.FormClose. If the form closes any other way,
 * FormClosed picks a default result for the current button set.
 */
using Melrorix.MyControl;
using Melrorix.Windows.Properties;
using RENNOTIA.Common;
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Collections.Generic;

namespace Melrorix.Windows
{
    /// <summary>
    /// 自定义MessageBox窗体
    /// </summary>
    public partial class MyMessageDialog : MyDialogForm
    {
        /// <summary>
        /// GetButtonPoint uses these four sizes to place the buttons and CreateButton uses them to
        /// size the buttons, so a change here moves and resizes the buttons together.
        /// </summary>
        private int interval_width = 20;    //控件横向间隔
        private int interval_height = 20;   //控件纵向间隔
        private int iBut_width = 70;        //控件宽度
        private int iBut_height = 22;       //控件高度

        private MessageBoxButtons _iMessageBoxButtons;
        /// <summary>
        /// Assigning this property creates and places the buttons for the chosen set, left to right
        /// in the order listed. The custom OK and Cancel captions only take effect if they are set
        /// before this assignment. FormClosed reads the getter to choose a default result.
        /// </summary>
        private MessageBoxButtons iMessageBoxButtons
        {
            set
            {
                _iMessageBoxButtons = value;
                switch (_iMessageBoxButtons)
                {
                    case MessageBoxButtons.AbortRetryIgnore:
                        List<Point> abortRetryIgnorePoints = GetButtonPoint(3);
                        CreateButton(DialogResult.Abort, abortRetryIgnorePoints[0]);
                        CreateButton(DialogResult.Retry, abortRetryIgnorePoints[1]);
                        CreateButton(DialogResult.Ignore, abortRetryIgnorePoints[2]);
                        break;
                    case MessageBoxButtons.OK:
                        List<Point> okPoints = GetButtonPoint(1);
                        CreateButton(DialogResult.OK, okPoints[0]);
                        break;
                    case MessageBoxButtons.OKCancel:
                        List<Point> okCancelPoints = GetButtonPoint(2);
                        CreateButton(DialogResult.OK, okCancelPoints[0]);
                        CreateButton(DialogResult.Cancel, okCancelPoints[1]);
                        break;
                    case MessageBoxButtons.RetryCancel:
                        List<Point> retryCancelPoints = GetButtonPoint(2);
                        CreateButton(DialogResult.Retry, retryCancelPoints[0]);
                        CreateButton(DialogResult.Cancel, retryCancelPoints[1]);
                        break;
                    case MessageBoxButtons.YesNo:
                        List<Point> yesNoPoints = GetButtonPoint(2);
                        CreateButton(DialogResult.Yes, yesNoPoints[0]);
                        CreateButton(DialogResult.No, yesNoPoints[1]);
                        break;
                    case MessageBoxButtons.YesNoCancel:
                        List<Point> yesNoCancelPoints = GetButtonPoint(3);
                        CreateButton(DialogResult.Yes, yesNoCancelPoints[0]);
                        CreateButton(DialogResult.No, yesNoCancelPoints[1]);
                        CreateButton(DialogResult.Cancel, yesNoCancelPoints[2]);
                        break;
                }
            }
            get
            {
                return _iMessageBoxButtons;
            }
        }

        /// <summary>
        /// 生成N个按钮的点位置信息列表
        /// </summary>
        private List<Point> GetButtonPoint(int aNumber)
        {
            // Centres the row of buttons. The row width is the buttons plus the gaps between them.
            // For example, two buttons on a form 360 wide give a row width of 70*2+20=160, so
            // x=(360-160)/2=100 and the buttons start at 100 and 190.
            int x = (Width - (iBut_width * aNumber + interval_width * (aNumber - 1))) / 2;
            // Places the buttons one vertical interval above the bottom edge, measured from the
            // form's full Height rather than its client area.
            int y = Height - interval_height - iBut_height;

            List<Point> plist = new List<Point>();
            for (int i = 0; i < aNumber; i++)
            {
                plist.Add(new Point(x + (iBut_width + interval_width) * i, y));
            }

            return plist;
        }

        /// <summary>
        /// 创建按钮
        /// </summary>
        private void CreateButton(DialogResult aDialogResult, Point aPoint)
        {
            MyButton mb = new MyButton();
            mb.Size = new Size(iBut_width, iBut_height);
            // Tag holds the result that iBut_Click reads back, and Name takes the enum name, such
            // as "OK".
            mb.Tag = aDialogResult;
            mb.Location = aPoint;
            mb.Name = aDialogResult.ToString();
            switch (aDialogResult)
            {
                case DialogResult.Abort:
                    mb.Text = "中止";
                    break;
                case DialogResult.Cancel:
                    // A null or empty custom caption falls back to the built-in Cancel text, and
                    // the OK case below follows the same rule. The other results always get fixed
                    // captions.
                    if (String.IsNullOrEmpty(UserDefineCancelString))
                    {
                        mb.Text = "取消";
                    }
                    else
                    {
                        mb.Text = UserDefineCancelString;
                    }
                    break;
                case DialogResult.Ignore:
                    mb.Text = "忽略";
                    break;
                case DialogResult.No:
                    mb.Text = "否";
                    break;
                case DialogResult.OK:
                    if (String.IsNullOrEmpty(UserDefineOkString))
                    {
                        mb.Text = "确定";
                    }
                    else
                    {
                        mb.Text = UserDefineOkString;
                    }
                    break;
                case DialogResult.Retry:
                    mb.Text = "重试";
                    break;
                case DialogResult.Yes:
                    mb.Text = "是";
                    break;    
            }

            // All generated buttons share this one handler, which tells them apart only by their
            // Tag.
            mb.Click += new EventHandler(iBut_Click);
            Controls.Add(mb);
        }

        private void iBut_Click(object sender, EventArgs e)
        {
            Control mb = sender as Control;
            // The Tag always holds the DialogResult that CreateButton stored, so this cast relies
            // on the sender being one of those buttons.
            // The flag is cleared before the result is set (Mono closes a modal form as soon as its
            // result is set) so that FormClosed keeps the result of the clicked button instead of
            // replacing it with the default.
            aDialogResultNone = false;
            DialogResult = (DialogResult)mb.Tag;
            // DialogResult is already set when this runs, and because the flag is cleared,
            // FormClosed leaves the chosen result in place.
            MyTools.FormClose(this);
        }

        public MyMessageDialog()
        {
            InitializeComponent();
            TopMost = true;//窗体总在最前面
        }

        public MyMessageDialog(String title, String message, DialogType type, MessageBoxButtons aMessageBoxButtons)
            : this()
        {
            Title = title;
            Type = type;
            Message = message;
            // Each overload assigns the button set last, so the buttons are built after every
            // other property is set.
            iMessageBoxButtons = aMessageBoxButtons;
        }

        public MyMessageDialog(String title, String message, DialogType type, MessageBoxButtons aMessageBoxButtons, String userDefineOkString)
            : this()
        {
            Title = title;
            Type = type;
            Message = message;
            // This is set before the button set because CreateButton reads it while building the
            // OK button.
            UserDefineOkString = userDefineOkString;
            iMessageBoxButtons = aMessageBoxButtons;
        }

        public MyMessageDialog(String title, String message, DialogType type, MessageBoxButtons aMessageBoxButtons, 
            String userDefineOkString, String userDefineCancelString)
            : this()
        {
            Title = title;
            Type = type;
            Message = message;
            UserDefineOkString = userDefineOkString;
            // Both captions are set before the button set because CreateButton reads them when it
            // creates the OK and Cancel buttons.
            UserDefineCancelString = userDefineCancelString;
            iMessageBoxButtons = aMessageBoxButtons;
        }

        public MyMessageDialog(String title, String message, DialogType type)
            : this()
        {
            Title = title;
            Type = type;
            Message = message;
            // Overloads without a button set fall back to a single OK button.
            iMessageBoxButtons = MessageBoxButtons.OK;
        }

        public MyMessageDialog(String title, DialogType type)
            : this()
        {
            // No message is assigned here, so label_Text keeps its current text.
            Title = title;
            Type = type;
            iMessageBoxButtons = MessageBoxButtons.OK;
        }

        /// <summary>
        /// Title头
        /// </summary>
        public String Title
        {
            // The title goes to the base form's HeaderText, not to the form's Text, which the
            // designer leaves empty.
            get { return base.HeaderText; }
            set { base.HeaderText = value; }
        }

        public String UserDefineOkString { get; set; }

        public String UserDefineCancelString { get; set; }

        private DialogType _type;
        /// <summary>
        /// This property is write-only. The value is kept in _type only so that RefreshImage can
        /// switch on it.
        /// </summary>
        public DialogType Type
        {
            set
            {
                _type = value;
                RefreshImage();
            }
        }

        /// <summary>
        /// 刷新图片
        /// </summary>
        private void RefreshImage()
        {
            // Any value other than the three listed leaves the current image in place. That is the
            // question icon from the designer unless an earlier assignment changed it.
            switch (_type)
            {
                case DialogType.WARNING:
                    label_Image.Image = Resources.icon_warning;
                    break;
                case DialogType.QUESTION:
                    label_Image.Image = Resources.icon_question;
                    break;
                case DialogType.SUCCESS:
                    label_Image.Image = Resources.icon_success;
                    break;
            }
        }
        public String Message
        {
            // This property is write-only and puts the text straight into label_Text.
            set { label_Text.Text = value; }
        }

        /// <summary>
        /// 判断窗体是否有返回值
        /// </summary>
        private bool aDialogResultNone = true;
        /// <summary>
        /// Runs after the form has closed. If no button was clicked, for example when the window's
        /// close box was used, it replaces the result by button set: Ignore for AbortRetryIgnore,
        /// No for YesNo, Cancel for the sets that contain Cancel, and OK when OK is the only
        /// button.
        /// </summary>
        private void MyMessageDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (aDialogResultNone)
            {
                //无返回值，即右上角X被点击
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
    }
}
