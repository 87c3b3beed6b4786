/*
 * Declares transfer callbacks: one passes an ITransfer, one a TransferType, and one reports
 * finished and total counts for uploads and downloads separately.
 */
using Melrorix.Windows.MyClass.TransferLogic.Interfaces;
using RENNOTIA.Model.MelrorixEnum;

namespace Melrorix.Windows.MyClass.TransferLogic
{
    public delegate void TransferDelegate(ITransfer transfer);
    public delegate void TransferTypeDelegate(TransferType transferType);
    public delegate void RefreshTransferSuspensionDelegate(int finishedUpCount, int allUpCount,int finishedDownCount, int allDownCount);
}
