/*
 * Carries a Cancel flag, false on creation, that a handler of the closing event can set to true.
 */
namespace Melrorix.MyControl.MyControl
{
    /// <summary>
    /// 捕获关闭按钮的事件
    /// </summary>
    public class DialogHeaderClosingEventArgs : System.EventArgs
    {
        public DialogHeaderClosingEventArgs()
        {
            this.Cancel = false;
        }

        public bool Cancel { get; set; }
    }    
}
