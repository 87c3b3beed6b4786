/*
 * Adapts one ITransfer upload or download job for a list row. The constructor copies the account
 * and type details and subscribes to the job's PropertyChanged. On progress or state changes,
 * RefreshProgress recomputes the progress value, text and colours, and which of the delete and
 * open actions is visible. The first time the logged-in user's job is seen at or past Error,
 * TransferShowResultCallback is called once. The owner assigns the callback and must call
 * RemovePropertyChangedDelegate to detach from the job.
 */
using Melrorix.StartUp.Core.Transfer;
using RENNOTIA.Model.MelrorixEnum;
using Melrorix.StartUp.Views.Transfer.Transfer;
using System.Windows;
using Caliburn.Micro;
using RENNOTIA.Bll;
using RENNOTIA.Model;
using Melrorix.Windows.MyClass.TransferLogic.Interfaces;
using Melrorix.Windows.MyClass.TransferLogic;

namespace Melrorix.StartUp.Core.Models
{
    /// <summary>
    /// Transfer 的前台数据显示 Model
    /// </summary>
    public class TransferModel : PropertyChangedBase
    {
        /// <summary>
        /// 初次显示更新结果图标
        /// </summary>
        private bool _hasShowResult = false;
        /// <summary>
        /// 显示更新结果
        /// </summary>
        public TransferViewModel.TransferResultDelegate TransferShowResultCallback = null;

        /// <summary>
        /// 是否为当前账户的上传或下载
        /// 因为是登录时上传下载，随登录一起列表可能没加载完
        /// </summary>
        private Visibility isCurrentAccount;
        /// <summary>
        /// Visible only when the job's account name equals the current user's name. It is set once,
        /// in the constructor.
        /// </summary>
        public Visibility IsCurrentAccount
        {
            get { return isCurrentAccount; }
            set
            {
                isCurrentAccount = value;
                NotifyOfPropertyChange(() => this.IsCurrentAccount);
            }
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        private TransferType transferType;
        public TransferType TransferType
        {
            get { return transferType; }
            set
            {
                transferType = value;
                NotifyOfPropertyChange(() => TransferType);
            }
        }

        /// <summary>
        /// 上传下载名称显示
        /// </summary>
        public string TransferTypeName
        {
            get
            {
                // Reads the job's own TransferType, not the copy kept in this model. Update gives
                // "上传", and every other type gives "下载".
                if (Transfer.TransferType == TransferType.Update)
                    return "上传";
                return "下载";
            }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        private string accountName;
        public string AccountName
        {
            get { return accountName; }
            set
            {
                accountName = value;
                NotifyOfPropertyChange(() => AccountName);
            }
        }

        /// <summary>
        /// 账户名后标识
        /// </summary>
        private string adTypeName;
        public string AdTypeName
        {
            get { return adTypeName; }
            set
            {
                adTypeName = value;
                NotifyOfPropertyChange(() => AdTypeName);
            }
        }

        /// <summary>
        /// 是否显示上传文字
        /// </summary>
        private bool progressShowText;
        public bool ProgressShowText
        {
            get { return progressShowText; }
            set
            {
                progressShowText = value;
                NotifyOfPropertyChange(() => ProgressShowText);
            }
        }

        /// <summary>
        /// 上传下载状态文字
        /// </summary>
        private string progressText;
        public string ProgressText
        {
            get { return progressText; }
            set
            {
                progressText = value;
                NotifyOfPropertyChange(() => ProgressText);
            }
        }

        /// <summary>
        /// 上传下载进度
        /// </summary>
        private int progressValue;
        public int ProgressValue
        {
            get { return progressValue; }
            set
            {
                progressValue = value;
                NotifyOfPropertyChange(() => ProgressValue);
            }
        }

        private string progressValueText;

        /// <summary>
        /// 进度条前景色
        /// </summary>
        public string ProgressForeground
        {
            get { return progressForeground; }
            set
            {
                progressForeground = value;
                NotifyOfPropertyChange(() => ProgressForeground);
            }
        }

        /// <summary>
        /// 文字颜色
        /// </summary>
        private string progressTextForeground;
        public string ProgressTextForeground
        {
            get { return progressTextForeground; }
            set
            {
                progressTextForeground = value;
                NotifyOfPropertyChange(() => ProgressTextForeground);
            }
        }

        /// <summary>
        /// 操作 - 删除
        /// </summary>
        private Visibility optDeleteVisibility;
        public Visibility OptDeleteVisibility
        {
            get { return optDeleteVisibility; }
            set
            {
                optDeleteVisibility = value;
                NotifyOfPropertyChange(() => OptDeleteVisibility);
            }
        }

        /// <summary>
        /// 操作 - 打开
        /// </summary>
        private Visibility optOpenVisibility;
        public Visibility OptOpenVisibility
        {
            get { return optOpenVisibility; }
            set
            {
                optOpenVisibility = value;
                NotifyOfPropertyChange(() => OptOpenVisibility);
            }
        }

        /// <summary>
        /// 进度条前景色
        /// </summary>
        private string progressForeground;

        /// <summary>
        /// 上传下载对象
        /// </summary>
        public ITransfer Transfer;

        /// <summary>
        /// The callback field is still null when the RefreshProgress call at the end runs. If the
        /// current user's job is already at or past Error, that call sets _hasShowResult without
        /// invoking anything. No result callback is then made for this job later.
        /// </summary>
        public TransferModel(ITransfer transfer)
        {
            this.Transfer = transfer;
            TransferType = transfer.TransferType;
            AccountName = transfer.AccountName;
            // Every ad type other than Search is labelled "(生态)".
            AdTypeName = transfer.AccountState.AdType == MelrorixAdTypes.Search ? "(搜索)" : "(生态)";
            // Subscribing makes the job hold a reference to this model until
            // RemovePropertyChangedDelegate unsubscribes it.
            this.Transfer.PropertyChanged += Transfer_PropertyChanged;
            IsCurrentAccount = AccountName == BUser.CurrentUser.Name ? Visibility.Visible : Visibility.Collapsed;
            RefreshProgress();
        }

        /// <summary>
        /// 属性改变时
        /// </summary>
        private void Transfer_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only these three property names cause a refresh. All other notifications from the
            // job are ignored.
            switch (e.PropertyName)
            {
                case "Process":
                case "ProgressValue":
                case "State":
                    RefreshProgress();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 去掉 PropertyChanged 的代理
        /// </summary>
        public void RemovePropertyChangedDelegate()
        {
            // Removes the handler added in the constructor. After this the row no longer follows
            // the job's changes.
            this.Transfer.PropertyChanged -= Transfer_PropertyChanged;
        }

        public void RefreshProgress()
        {
            // Relies on the enum ordering: states up to Working offer delete, and later states
            // offer open.
            if (this.Transfer.State <= TransferState.Working)
            {
                OptDeleteVisibility = Visibility.Visible;
                OptOpenVisibility = Visibility.Collapsed;
            }
            else
            {
                OptDeleteVisibility = Visibility.Collapsed;
                OptOpenVisibility = Visibility.Visible;
            }

            // Each refresh starts from the job's progress and the default blue and grey colours,
            // so a row that leaves Error loses its red.
            ProgressValue = this.Transfer.ProgressValue;
            ProgressForeground = "#2b83ea";
            ProgressTextForeground = "#666666";

            // ProgressShowText is only ever set to true, in Waiting, Queuing and Error. Working
            // and Completed keep whatever value it had, which is false on a fresh model.
            if (this.Transfer.State == TransferState.Waiting)
            {
                ProgressShowText = true;
                ProgressText = "等待" + TransferTypeName;
                ProgressValue = 0;
            }
            else if (this.Transfer.State == TransferState.Queuing)
            {
                ProgressShowText = true;
                // While queuing, the job's Result string is shown instead of a fixed text.
                ProgressText = this.Transfer.Result;
                ProgressValue = 0;
            }
            else if (this.Transfer.State == TransferState.Working)
            {
                // Example: an upload at progress 45 shows "上传中：45 % ".
                ProgressText = TransferTypeName + "中：" + ProgressValue.ToString() + " % ";
            }
            else if (this.Transfer.State == TransferState.Error)
            {
                ProgressShowText = true;
                ProgressForeground = "#e13535";
                ProgressTextForeground = "#e13535";
                ProgressText = TransferTypeName + "出错";
                ProgressValue = 100;
            }
            else if (this.Transfer.State == TransferState.Completed)
            {
                // Completed forces 100 before the text is built, whatever value the job reported.
                ProgressValue = 100;
                ProgressText = TransferTypeName + "完成：" + ProgressValue.ToString() + " % ";
            }

            // Runs on every refresh. The flag inside limits the callback to one call per model.
            DealTransferShowResult();
        }

        /// <summary>
        /// 处理TransferShowResult
        /// </summary>
        private void DealTransferShowResult()
        {
            // Fires only for the logged-in user's own job, and only the first time its state is at
            // or past Error. The third argument passed is always true.
            if (this.Transfer.State >= TransferState.Error && BUser.CurrentUser.Name == this.Transfer.AccountName && !_hasShowResult)
            {
                _hasShowResult = true;
                if (TransferShowResultCallback != null)
                {
                    TransferShowResultCallback(this.Transfer.TransferType, this.Transfer.AccountName, true);
                }
            }
        }
    }
}
