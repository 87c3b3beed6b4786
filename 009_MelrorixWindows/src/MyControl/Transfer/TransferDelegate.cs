using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyControl.Transfer
{
    /// <summary>
    /// 传输结果的主界面显示的回调（高内聚，减少耦合）
    /// </summary>
    /// <param name="type"></param>
    /// <param name="accountName"></param>
    /// <param name="refreshMainView"></param>
    public delegate void TransferResultDelegate(TransferType type, string accountName, bool refreshMainView);
}
