namespace Melrorix.StartUp.Views.Plan.Edit
{
    /// <summary>
    /// 复制和编辑关键词弹框
    /// </summary>
    public class PasteInfoViewModel : BaseViewModel
    {
        /// <summary>
        /// 按钮关闭
        /// </summary>
        public void BtnCloseClick()
        {
            // Passing false makes the dialog result false, so the caller sees a dismissal.
            TryClose(false);
        }
    }
}
