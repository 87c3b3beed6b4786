/*
 * Backs a yes/no dialog about a download, with a message, a checkbox and three buttons. InitView
 * sets the message and whether the checkbox can be used, and ticks the checkbox. The Next button
 * closes with true, while Cancel and Close both close with false. The caller can then read
 * IsChecked.
 */
using System.Windows.Controls;
using Caliburn.Micro;
using Melrorix.StartUp.Interfaces;

namespace Melrorix.StartUp.Views.Transfer.Download
{
    /// <summary>
    /// 询问是否删除数据提示信息
    /// </summary>
    public class DownloadAskViewModel : BaseViewModel
    {
        /// <summary>
        /// 账户数据是否删除
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            // Each setter stores the value and then raises change notification, so the bound
            // checkbox updates when InitView runs.
            set { isChecked = value; NotifyOfPropertyChange(() => IsChecked); }
        }
        private bool isChecked;
        /// <summary>
        /// 提示内容
        /// </summary>
        public string Message
        {
            get { return message; }
            set { message = value; NotifyOfPropertyChange(() => Message); }
        }
        private string message;
        /// <summary>
        /// CheckBox是否可以点击
        /// </summary>
        public bool IsCheckeBoxEnabled
        {
            get { return isCheckeBoxEnabled; }
            set { isCheckeBoxEnabled = value; NotifyOfPropertyChange(() => IsCheckeBoxEnabled); }
        }
        private bool isCheckeBoxEnabled;

        public DownloadAskViewModel()
        { 
        }

        /// <summary>
        /// 设置提示信息
        /// </summary>
        /// <param name="message"></param>
        /// <param name="enableDeleteAccount"></param>
        public void InitView(string message, bool enableDeleteAccount)
        {
            Message = message;
            IsCheckeBoxEnabled = enableDeleteAccount;
            // The box is ticked on every InitView, whatever enableDeleteAccount is. So when the
            // checkbox is disabled, IsChecked still reads true.
            IsChecked = true;
        }

        /// <summary>
        /// 是
        /// </summary>
        public void BtnNextClick()
        {
            TryClose(true);
        }


        /// <summary>
        /// 取消
        /// </summary>
        public void BtnCancelClick()
        {
            // Cancel and the window's close button give the same false result, so a caller cannot
            // tell them apart.
            TryClose(false);
        }


        /// <summary>
        /// 关闭窗口
        /// </summary>
        public void BtnCloseClick()
        {
            TryClose(false);
        }
    }
}
