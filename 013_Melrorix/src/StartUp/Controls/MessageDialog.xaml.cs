/*
 * Shows a WPF message window whose title and message go into DataContext for the XAML bindings,
 * with an icon chosen from the dialog type. A constructor then either builds a centred row of
 * buttons from a WinForms MessageBoxButtons value or starts a timer that closes the window. Each
 * created button carries its WinForms DialogResult in Tag. Clicking one stores that value in
 * result, sets the WPF DialogResult to true for OK or Yes and false otherwise, and closes. Custom
 * OK and Cancel labels are read while the buttons are built, so they must be assigned before
 * iMessageBoxButtons.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace Melrorix.StartUp.Controls
{
    /// <summary>
    /// MessageDialog.xaml 的交互逻辑
    /// </summary>
    public partial class MessageDialog : Window
    {
        /// <summary>
        /// Created only by the timed constructor and stays null in every other overload.
        /// </summary>
        DispatcherTimer timer;
        /// <summary>
        /// The exact button that was pressed. Only iBut_Click assigns it, so it stays
        /// DialogResult.None (the enum default) when the window is closed by the close button or by
        /// the timer.
        /// </summary>
        public System.Windows.Forms.DialogResult result { get; set; }
        /// <summary>
        /// 对话框类型
        /// </summary>
        public enum DialogType
        {
            WARNING = 0,
            QUESTION = 1,
            SUCCESS = 2,
            /// <summary>
            /// MESSAGE has no case in RefreshImage, so it leaves img.Source unchanged.
            /// </summary>
            MESSAGE = 3
        }

        DialogType _type;

        public string UserDefineOkString { get; set; }//用户自定义的确定字符串

        public string UserDefineCancelString { get; set; }//用户自定义的取消字符串
 
        /// <summary>
        /// The gap between buttons and below the button row, followed by the fixed size of every
        /// created button. GetButtonPoint and CreateButton both read these four values.
        /// </summary>
        int interval_width = 20;
        int interval_height = 20;
        int iBut_width = 60;
        int iBut_height = 30;

        /// <summary>
        /// 对话框类型
        /// </summary>
        public DialogType Type
        {
            // Write-only. Setting it changes the icon at once, so img must already exist, which is
            // why every typed constructor chains to the parameterless one first.
            set
            {
                _type = value;
                RefreshImage();
            }
        }

        private void RefreshImage()
        {
            switch (_type)
            {
                case DialogType.WARNING:
                    img.Source = new BitmapImage(new Uri("/Resources/warning.png", System.UriKind.Relative));
                    break;
                case DialogType.QUESTION:
                    img.Source = new BitmapImage(new Uri("/Resources/ask.png", System.UriKind.Relative));
                    break;
                case DialogType.SUCCESS:
                    img.Source = new BitmapImage(new Uri("/Resources/success.png", System.UriKind.Relative));
                    break;
                default:
                    break;
            }
        }

        System.Windows.Forms.MessageBoxButtons _iMessageBoxButtons;
        /// <summary>
        /// Setting this builds the buttons. Each set adds new buttons to BtPanel without removing
        /// older ones, and it reads the custom OK and Cancel strings at that moment. A value with
        /// no case leaves the dialog with no buttons.
        /// </summary>
        private System.Windows.Forms.MessageBoxButtons iMessageBoxButtons
        {
            get
            {
                return _iMessageBoxButtons;
            }
            set
            {
                _iMessageBoxButtons = value;
                List<Point> points;
                switch (_iMessageBoxButtons)
                {
                    // The first button listed always takes position 0 and so gets the blue style,
                    // while the later ones get gray.
                    case System.Windows.Forms.MessageBoxButtons.AbortRetryIgnore:
                        points = GetButtonPoint(3);
                        CreateButton(System.Windows.Forms.DialogResult.Abort, points[0],0);
                        CreateButton(System.Windows.Forms.DialogResult.Retry, points[1],1);
                        CreateButton(System.Windows.Forms.DialogResult.Ignore, points[2],2);
                        break;
                    case System.Windows.Forms.MessageBoxButtons.OK:
                        points = GetButtonPoint(1);
                        CreateButton(System.Windows.Forms.DialogResult.OK, points[0],0);
                        break;
                    case System.Windows.Forms.MessageBoxButtons.OKCancel:
                        points = GetButtonPoint(2);
                        CreateButton(System.Windows.Forms.DialogResult.OK, points[0],0);
                        CreateButton(System.Windows.Forms.DialogResult.Cancel, points[1],1);
                        break;
                    case System.Windows.Forms.MessageBoxButtons.RetryCancel:
                        points = GetButtonPoint(2);
                        CreateButton(System.Windows.Forms.DialogResult.Retry, points[0],0);
                        CreateButton(System.Windows.Forms.DialogResult.Cancel, points[1],1);
                        break;
                    case System.Windows.Forms.MessageBoxButtons.YesNo:
                        points = GetButtonPoint(2);
                        CreateButton(System.Windows.Forms.DialogResult.Yes, points[0],0);
                        CreateButton(System.Windows.Forms.DialogResult.No, points[1],1);
                        break;
                    case System.Windows.Forms.MessageBoxButtons.YesNoCancel:
                        points = GetButtonPoint(3);
                        CreateButton(System.Windows.Forms.DialogResult.Yes, points[0],0);
                        CreateButton(System.Windows.Forms.DialogResult.No, points[1],1);
                        CreateButton(System.Windows.Forms.DialogResult.Cancel, points[2],2);
                        break;
                }
            }
        }
        /// <summary>
        /// 计算按钮的位置
        /// </summary>
        /// <param name="aNumber"></param>
        /// <returns></returns>
        private List<Point> GetButtonPoint(int aNumber)
        {
            // Centres the row, whose total width is aNumber buttons plus aNumber - 1 gaps. With
            // Width 400 and two buttons, (400 - (120 + 20)) / 2 = 130, so the buttons sit at x 130
            // and 210. All buttons share y = Height - 50, leaving a 20 gap under the 30-high
            // buttons. Width and Height must hold set values, because an auto-sized (NaN) size
            // gives NaN positions.
            double xStart = (this.Width - (iBut_width * aNumber + interval_width * (aNumber - 1))) / 2;
            double yStart = this.Height - interval_height - iBut_height;
            List<Point> aList = new List<Point>();
            for (int i = 0; i < aNumber; i++)
            {
                aList.Add(new Point(xStart + (iBut_width + interval_width) * i, yStart));
            }
            return aList;
        }

        bool aDialogResultNone = true;

        private void CreateButton(System.Windows.Forms.DialogResult aDialogResult, Point aPoint, int position)
        {
            Button iBut = new Button();
            iBut.Width = iBut_width;
            iBut.Height = iBut_height;
            // Tag carries the result so that one shared click handler can tell the buttons apart.
            iBut.Tag = aDialogResult;
            // Canvas.Left and Canvas.Top only position the button if BtPanel is a Canvas; any
            // other panel ignores them.
            iBut.SetValue(Canvas.LeftProperty, aPoint.X);
            iBut.SetValue(Canvas.TopProperty, aPoint.Y);
            // Only the right side gets a margin of 10, and it is applied through
            // SetMarginAndButtonStyle.
            Thickness myThickness = new Thickness();
            myThickness.Left = 0;
            myThickness.Top = 0;
            myThickness.Right = 10;
            myThickness.Bottom = 0;
            SetMarginAndButtonStyle(position, iBut, myThickness);
            switch (aDialogResult)
            {
                case System.Windows.Forms.DialogResult.Abort:
                    iBut.Content = "中止";
                    break;
                case System.Windows.Forms.DialogResult.Cancel:
                    // Non-empty custom Cancel text replaces the default label, while null or empty
                    // text falls back to it.
                    if (string.IsNullOrEmpty(this.UserDefineCancelString))
                    {
                        iBut.Content = "取消";
                    }
                    else
                    {
                        iBut.Content = this.UserDefineCancelString;
                    }
                    break;
                case System.Windows.Forms.DialogResult.Ignore:
                    iBut.Content = "忽略";
                    break;
                case System.Windows.Forms.DialogResult.No:
                    iBut.Content = "否";
                    break;
                case System.Windows.Forms.DialogResult.OK:
                    // Follows the same rule as Cancel, using UserDefineOkString.
                    if (string.IsNullOrEmpty(this.UserDefineOkString))
                    {
                        iBut.Content = "确定";
                    }
                    else
                    {
                        iBut.Content = this.UserDefineOkString;
                    }
                    break;
                case System.Windows.Forms.DialogResult.Retry:
                    iBut.Content = "重试";
                    break;
                case System.Windows.Forms.DialogResult.Yes:
                    iBut.Content = "是";
                    break;
                default:
                    break;
            }
            // Every button shares iBut_Click, which reads Tag back to learn which button was
            // pressed.
            iBut.Click += new RoutedEventHandler(iBut_Click);
            BtPanel.Children.Add(iBut);
        }

        private static void SetMarginAndButtonStyle(int position, Button iBut, Thickness myThickness)
        {
            // Position 0 gets BlueButtonStyle, and positions 1 and 2 get GrayButtonStyle, each
            // with the given margin. Any other position returns with neither applied. Both styles
            // are looked up in the application resources.
            switch (position)
            {
                case 0:
                    iBut.SetValue(Button.StyleProperty, Application.Current.Resources["BlueButtonStyle"]);
                    iBut.Margin = myThickness;
                    return;
                case 1:
                case 2:
                    iBut.SetValue(Button.StyleProperty, Application.Current.Resources["GrayButtonStyle"]);
                    iBut.Margin = myThickness;
                    return;
                default:
                    return;
            }
        }

        private void iBut_Click(object sender, RoutedEventArgs e)
        {
            // The cast back from Tag relies on CreateButton having stored a DialogResult there.
            Control aBut = (Control)sender;
            result = (System.Windows.Forms.DialogResult)aBut.Tag;
            aDialogResultNone = false;
            // OK and Yes make ShowDialog return true, while Abort, Retry, Ignore, No and Cancel
            // all return false, so callers that need the exact choice read result. Setting
            // DialogResult requires the window to have been opened with ShowDialog; otherwise WPF
            // throws InvalidOperationException.
            if (result == System.Windows.Forms.DialogResult.OK || result == System.Windows.Forms.DialogResult.Yes)
            {
                DialogResult = true;
                this.Close();
            }
            else
            {
                DialogResult = false;
                this.Close();
            }
        }
        
        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="message">消息</param>
        /// <param name="type">对话框类型</param>
        public MessageDialog(string title, string message, DialogType type):this()
        {
            // An anonymous object whose title and message properties the XAML can bind to.
            this.DataContext = new { title = title, message = message };
            this.Type = type;
        }
        /// <summary>
        /// 初始化 
        /// </summary>
        /// <param name="message"></param>
        /// <param name="type"></param>
        /// <param name="time"></param>
        public MessageDialog(string title, string message, DialogType type, int time):this()
        {
            this.DataContext = new { title = title, message = message };
            this.Type = type;
            // This overload builds no buttons, so the window closes after the interval or earlier
            // through the close button.
            timer = new DispatcherTimer();
            // This TimeSpan constructor takes ticks of 100 ns, so time = 10,000,000 gives 1
            // second. The timer is stopped when the window closes.
            timer.Interval = new TimeSpan(time);
            timer.Tick += new EventHandler(timer_Tick);
            this.Closed += (s, e) => { timer.Stop(); timer.Tick -= timer_Tick; };
            timer.Start();
        }

        public MessageDialog(string title, string message, DialogType type, System.Windows.Forms.MessageBoxButtons aMessageBoxButtons)
            : this()
        {
            this.DataContext = new { title = title, message = message };
            this.Type = type;
            // The buttons are built last, after the icon has been set.
            iMessageBoxButtons = aMessageBoxButtons;
        }

        public MessageDialog(string title, string message, DialogType type, System.Windows.Forms.MessageBoxButtons aMessageBoxButtons, string userDefineOkString)
            : this()
        {
            this.DataContext = new { title = title, message = message };
            this.Type = type;
            // The custom string is assigned before iMessageBoxButtons because CreateButton reads
            // it while building the buttons. Swapping these two lines would show the default label
            // instead.
            this.UserDefineOkString = userDefineOkString;
            iMessageBoxButtons = aMessageBoxButtons;
        }

        public MessageDialog(string title, string message, DialogType type, System.Windows.Forms.MessageBoxButtons aMessageBoxButtons, string userDefineOkString, string userDefineCancelString)
            : this()
        {
            this.DataContext = new { title = title, message = message };
            this.Type = type;
            this.UserDefineOkString = userDefineOkString;
            // Both custom strings must be in place before the buttons are built on the next line.
            this.UserDefineCancelString = userDefineCancelString;
            iMessageBoxButtons = aMessageBoxButtons;
        }
        

        public MessageDialog()
        {
            // Builds the XAML tree, creating the img and BtPanel that the other constructors use.
            InitializeComponent();
        }
        private void Grid_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws unless the left button is down, so presses of other buttons are
            // ignored.
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();
            }
        }
        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            // Closes without touching result, which stays None.
            this.Close();
        }

        void timer_Tick(object sender, EventArgs e)
        {
            // This runs at most once, since closing the window triggers the Closed handler that
            // stops the timer.
            this.Close();
        }
    }
}
